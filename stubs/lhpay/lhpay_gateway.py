# Stand-in for the Lihua scan-to-pay gateway (billing service) that LhPayUtils posts to: not the real gateway.
"""
Stand-in for the Lihua scan-to-pay gateway of SOLRANIX ZM POS (not the real billing service).

The POS reads the gateway address from its item DB, table lh_pay (branch_no, shop_no, shop_key,
paygate, memo), e.g. paygate = http://127.0.0.1:18092/lhpay, and POSTs form fields to
<paygate>/pay, /query, /refund, /refundquery, signed with
  sign = MD5(name1=value1&name2=value2&...&key=<shop_key>)  (names sorted, "sign" left out, upper-case hex).
Every answer is JSON: {"return_code": "000000" | "USERPAYING" | <error code>, "msg": ..., "sub_msg": ..., ...}.

Billing rule: every payment starts unpaid and stays "USERPAYING" (the POS queries again) until a test
marks it paid with its own call:  POST /test/setpaid?out_trade_no=<no>  (no sign; 404 for an unknown trade).
Refunds and refund queries of a paid trade go through. Trades are kept in memory only.

Usage: python3 lhpay_gateway.py [--port 18092] [--key test]
"""
import argparse
import hashlib
import json
import threading
from decimal import Decimal, InvalidOperation
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

TRADES = {}          # out_trade_no -> dict(status, total_fee, auth_code, pay_type, trade_no, refunds)
LOCK = threading.Lock()
KEY = 'test'


def pay_type_of(auth_code):
    """WEIXIN: 18 digits starting 10..15; ALIPAY: 16..24 digits starting 25..30 (as the POS's PayBarCode)."""
    if not auth_code.isdigit() or len(auth_code) < 16:
        return ''
    head = int(auth_code[:2])
    if len(auth_code) == 18 and 10 <= head <= 15:
        return 'WEIXIN'
    if len(auth_code) <= 24 and 25 <= head <= 30:
        return 'ALIPAY'
    return ''


def sign_of(fields):
    text = '&'.join('%s=%s' % (k, fields[k]) for k in sorted(fields) if k != 'sign')
    return hashlib.md5((text + '&key=' + KEY).encode('utf-8')).hexdigest().upper()


def error(code, msg, sub_msg=''):
    return {'return_code': code, 'msg': msg, 'sub_msg': sub_msg}


def trade_answer(out_trade_no, trade):
    base = {'pay_type': trade['pay_type'], 'out_trade_no': out_trade_no, 'total_amount': trade['total_fee']}
    if trade['status'] == 'SUCCESS':
        base.update(return_code='000000', msg='支付成功', sub_msg='', trade_no=trade['trade_no'])
    else:
        base.update(return_code='USERPAYING', msg='用户支付中，等待用户付款',
                    sub_msg='(支付网关替身：测试置为已付款之前一直未付款)')
    return base


def do_pay(f):
    out_trade_no, auth_code = f.get('out_trade_no', ''), f.get('auth_code', '')
    try:
        total = Decimal(f.get('total_fee', ''))
    except InvalidOperation:
        total = Decimal(0)
    if not out_trade_no or total <= 0:
        return error('PARAM_ERROR', '参数错误', 'out_trade_no / total_fee')
    pay_type = pay_type_of(auth_code)
    if not pay_type:
        return error('AUTH_CODE_INVALID', '付款码无效', auth_code)
    with LOCK:
        trade = TRADES.get(out_trade_no)
        if trade is None:
            trade = {'status': 'NOTPAY', 'total_fee': '%.2f' % total, 'auth_code': auth_code,
                     'pay_type': pay_type, 'trade_no': 'LH' + out_trade_no, 'refunds': {}}
            TRADES[out_trade_no] = trade
        return trade_answer(out_trade_no, trade)


def do_query(f):
    with LOCK:
        if f.get('out_trade_no'):
            key = f['out_trade_no']
        else:
            key = next((k for k, t in TRADES.items() if t['auth_code'] == f.get('auth_code')), None)
        trade = TRADES.get(key)
        if trade is None:
            return error('TRADE_NOT_EXIST', '交易不存在')
        return trade_answer(key, trade)


def do_refund(f):
    out_trade_no, out_refund_no = f.get('out_trade_no', ''), f.get('out_refund_no', '')
    try:
        fee = Decimal(f.get('refund_fee', ''))
    except InvalidOperation:
        fee = Decimal(0)
    with LOCK:
        trade = TRADES.get(out_trade_no)
        if trade is None:
            return error('TRADE_NOT_EXIST', '交易不存在')
        if trade['status'] != 'SUCCESS':
            return error('TRADE_NOT_PAY', '交易未支付，不能退款')
        refunded = sum(Decimal(r['refund_fee']) for r in trade['refunds'].values())
        if not out_refund_no or fee <= 0 or refunded + fee > Decimal(trade['total_fee']):
            return error('REFUND_FEE_INVALID', '退款金额错误')
        refund = trade['refunds'].setdefault(out_refund_no, {'refund_fee': '%.2f' % fee,
                                                             'refund_id': 'LHR' + out_refund_no})
        return {'return_code': '000000', 'msg': '退款成功', 'sub_msg': '', 'out_refund_no': out_refund_no,
                'refund_id': refund['refund_id'], 'refund_fee': refund['refund_fee']}


def do_refundquery(f):
    with LOCK:
        trade = TRADES.get(f.get('out_trade_no', ''))
        refund = trade['refunds'].get(f.get('out_refund_no', '')) if trade else None
        if refund is None:
            return error('REFUND_NOT_EXIST', '退款不存在')
        return {'return_code': '000000', 'msg': '退款成功', 'sub_msg': '', 'out_refund_no': f['out_refund_no'],
                'refund_id': refund['refund_id'], 'refund_fee': refund['refund_fee']}


METHODS = {'pay': do_pay, 'query': do_query, 'refund': do_refund, 'refundquery': do_refundquery}


class GatewayHandler(BaseHTTPRequestHandler):
    def _answer(self, status, obj):
        body = json.dumps(obj, ensure_ascii=False).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        url = urlparse(self.path)
        length = int(self.headers.get('Content-Length') or 0)
        raw = self.rfile.read(length).decode('utf-8') if length else ''
        if url.path.endswith('/test/setpaid'):
            no = (parse_qs(url.query).get('out_trade_no') or parse_qs(raw).get('out_trade_no') or [''])[0]
            with LOCK:
                trade = TRADES.get(no)
                if trade is None:
                    return self._answer(404, error('TRADE_NOT_EXIST', '交易不存在'))
                trade['status'] = 'SUCCESS'
            return self._answer(200, {'return_code': '000000', 'msg': 'set paid', 'out_trade_no': no})
        method = METHODS.get(url.path.rstrip('/').rsplit('/', 1)[-1])
        if method is None:
            return self._answer(404, error('METHOD_NOT_EXIST', '接口不存在'))
        fields = {k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()}
        if fields.get('sign') != sign_of(fields):
            return self._answer(200, error('SIGN_ERROR', '签名错误'))
        self._answer(200, method(fields))

    def log_message(self, fmt, *args):
        pass


def main():
    global KEY
    parser = argparse.ArgumentParser(description='Stand-in for the Lihua scan-to-pay gateway')
    parser.add_argument('--port', type=int, default=18092)
    parser.add_argument('--key', default='test', help='shop_key the POS signs with (lh_pay.shop_key)')
    args = parser.parse_args()
    KEY = args.key
    server = ThreadingHTTPServer(('127.0.0.1', args.port), GatewayHandler)
    print('lhpay gateway stand-in on http://127.0.0.1:%d/lhpay' % args.port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
